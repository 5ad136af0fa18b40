/*
 * Runs a jump off the left wall. Entry faces the character right, marks it airborne and removes
 * control. Nothing happens until FrameImpulso. On that frame control returns, the jump impulses
 * and gravity are applied, and a wall-jump spark and the "Pulo Forte" sound are added. Afterwards
 * physics advances each frame until the ground is reached, and the state changes to "Pousando"
 * with a landing spark and sound.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPuloParedeDaEsquerda : EstadoPersonagem
    {
        public EstadoPuloParedeDaEsquerda(Personagem personagem)
            : base("PuloParedeDaEsquerda", "PuloCantoTela", personagem)
        {
            
        }

        //-----

        private float Gravidade
        {
            get
            {
                return Constantes.Lucy.Float("PuloParedeDaEsquerda.Gravidade");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Lucy.Float("PuloParedeDaEsquerda.ImpulsoHorizontal");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Lucy.Float("PuloParedeDaEsquerda.ImpulsoVertical");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Lucy.Int("PuloParedeDaEsquerda.FrameImpulso");
            }
        }

        //-----

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {            
            return new List<Som.FalaEstado> { new Som.FalaEstado("014", 2) };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "DefenderNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Facing is forced to the right at entry, whatever the character faced before.
            personagem.ViradoParaDireita = true;
            personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual)
        {
            // Frames before FrameImpulso return before AtualizarFisica, so physics is not advanced
            // during them. With FrameImpulso 3, frames below 3 do nothing.
            if (frameAtual < FrameImpulso)
                return;

            if (frameAtual == FrameImpulso)
            {
                personagem.EstaControlavel = true;
                // Control and the jump forces arrive together on FrameImpulso, and the
                // AtualizarFisica call below runs in the same frame.
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

                // The spark is given true as its facing flag, matching the right facing set at
                // entry.
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            personagem.AtualizarFisica();

            // The character is still airborne while Y is below AlturaChao. Example: with
            // AlturaChao 400, Y 360 returns and Y 402 lands.
            if (personagem.Posicao.Y < cenario.AlturaChao)
                return;

            personagem.ControladorEstados.TrocarEstado("Pousando");

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();                
        }
    }
}

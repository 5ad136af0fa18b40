/*
 * LucyB's airborne special kick. It launches her with configured horizontal and vertical impulse
 * under gravity and plays a swing sound on FrameSom. When the kick animation ends, the animation
 * switches to an airborne ending. Once her Y reaches the floor she is grounded and her physics
 * zeroed. She then goes to Pousando if the ending animation was showing, or to
 * Especial1NoArCompletaChao if the kick was still playing, and a landing spark and sound play in
 * both cases.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1NoArCompleta : EstadoPersonagem
    {
        public EstadoEspecial1NoArCompleta(Personagem personagem)
            : base("Especial1NoArCompleta", "ZArEspecial01Chute", personagem)
        {
            // Marks the state as a special for the base class.
            Especial = true;
        }

        private float Gravidade { get { return Constantes.LucyB.Float("Especial1NoArCompleta.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("Especial1NoArCompleta.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("Especial1NoArCompleta.ImpulsoVertical"); } }
        private int PrimeiroFrameCancel { get { return Constantes.LucyB.Int("Especial1NoArCompleta.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.LucyB.Int("Especial1NoArCompleta.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.LucyB.Int("Especial1NoArCompleta.FrameSom"); } }
        private int FrameControlavel { get { return Constantes.LucyB.Int("Especial1NoArCompleta.FrameControlavel"); } }

        public override bool DeAtaque { get { return true; } }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > PrimeiroFrameCancel) && (frame < UltimoFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Gravity is the sixth argument and friction is zero, so the arc is shaped only by the
            // two impulses and Gravidade.
            personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();

            // Only the sprite's animation changes here. The state stays the same and keeps running
            // physics until she lands.
            if (AnimacaoChegouAoFim())
                personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("ZArEspecial01FimNoAr", false, 0);

            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            personagem.AtualizarFisica();

            // While Y is above the floor nothing more happens this frame, so all landing handling
            // waits for touchdown.
            if (personagem.Posicao.Y < cenario.AlturaChao) return;

            personagem.EstaNoChao = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

            if (personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "ZArEspecial01FimNoAr")
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                personagem.EstaControlavel = false;
            }
            else
            {
                personagem.ControladorEstados.TrocarEstado("Especial1NoArCompletaChao", 1);
            }

            // Runs after either branch, so every landing from this state produces the spark and
            // sound.
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}

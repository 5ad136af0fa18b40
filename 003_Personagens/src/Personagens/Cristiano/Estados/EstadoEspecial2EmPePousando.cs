/*
 * Lands the character out of the second standing special. On entry it pins the character to floor
 * height, clears vertical speed and acceleration, sets horizontal-only friction, and spawns
 * landing and dash sparks with two sounds. Each frame it runs physics, gives control back on one
 * configured frame and switches to Gingando when the animation ends. The listed action ids are
 * offered as follow-ups while it runs.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial2EmPePousando : Jogabilidade.EstadoPersonagem
    {
        public EstadoEspecial2EmPePousando(Personagem personagem) : base("Especial2EmPePousando", "Especial02Pousa", personagem)
        {
            // Marks this state as a special through the base flag.
            Especial = true;
        }

        /// <summary>
        /// Looked up by key in the Cristiano constants on each access rather than stored in a
        /// field.
        /// </summary>
        private float AtritoHorizontal
        {
            get
            {
                return New.Constantes.Cristiano.Float("Especial2EmPePousando.AtritoHorizontal");
            }
        }

        private int FrameControlavel
        {
            get
            {
                return New.Constantes.Cristiano.Int("Especial2EmPePousando.FrameControlavel");
            }
        }

        /// <summary>
        /// These ids name the actions that may follow this landing. The list includes
        /// Especial2EmPe, which the turn-around state leaves out.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial2EmPe",
                           "Especial1EmPe",
                           "TrafBaixoTrasEmPe",
                           "TrafBaixoEmPe",
                           "TrafCimaEmPe",
                           "Agarrar",
                           "TrafFrenteEmPe",
                           "TrafTrasEmPe",
                           "TrafEmPe",
                           "PrepararDashTras",
                           "PrepararDashFrente",
                           "PrepararPuloTras",
                           "PrepararPuloFrente",
                           "PrepararPuloReto",
                           "DefenderAbaixado",
                           "DefenderEmPe",
                           "Abaixar",
                           "AndarFrente",
                           "AndarTras"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // Horizontal velocity and acceleration are kept, so the sideways motion carries into
            // the landing; only the vertical components are zeroed.
            personagem.Velocidade = new Microsoft.Xna.Framework.Vector2(personagem.Velocidade.X, 0);
            personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, 0);
            personagem.Atrito = new Microsoft.Xna.Framework.Vector2(AtritoHorizontal, 0);
            // Setting Y to AlturaChao after zeroing vertical motion places the character exactly
            // on the floor, whatever Y the landing began at.
            personagem.Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, cenario.AlturaChao);

            telaLuta.InserirSpark(new Pouso(personagem), New.PosicaoNaCamada.Frente);
            // The dash spark's direction flag is the opposite of ViradoParaDireita.
            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), New.PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            // This is an exact match, so control returns only if the state is still running on
            // that frame. If the animation ends first, this state never restores control.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            // Advances the character using the kept horizontal velocity and the friction set on
            // entry.
            personagem.AtualizarFisica();
            
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}

/*
 * Running state: on entry it makes the character controllable, applies a constant horizontal
 * speed, spawns a Dash spark with the inverse of the current facing and plays a sound. Each update
 * adds Gana on a fixed frame period and advances physics. On exit, horizontal friction is reset to
 * 1 only if the speed still equals the run speed.
 */
using System;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoCorrendoFrente : EstadoPersonagem
    {
        public EstadoCorrendoFrente(Personagem personagem)
            : base("CorrendoFrente", "Dash03Corre", personagem) { }

        /// <summary>
        /// These tunables are looked up by key on each access rather than cached.
        /// </summary>
        private float VelocidadeHorizontal { get { return Constantes.CristianoB.Float("CorrendoFrente.VelocidadeHorizontal"); } }
        private int FrequenciaGana { get { return Constantes.CristianoB.Int("CorrendoFrente.FrequenciaGana"); } }
        private int EncherGana { get { return Constantes.CristianoB.Int("CorrendoFrente.EncherGana"); } }

        /// <summary>
        /// Builds a new list of the action ids that may take over from this state on each call.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial2EmPe");
            idsProximasAcoesPossiveis.Add("Especial1EmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoEmPe");
            idsProximasAcoesPossiveis.Add("TrafCimaEmPe");
            idsProximasAcoesPossiveis.Add("TrafFrenteEmPe");
            idsProximasAcoesPossiveis.Add("TrafTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafEmPe");
            idsProximasAcoesPossiveis.Add("PrepararPuloTras");
            idsProximasAcoesPossiveis.Add("PrepararPuloFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloReto");
            idsProximasAcoesPossiveis.Add("PararCorrer");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Especial").Play();
        }

        public override void Finalizar()
        {
            // Magnitudes are compared so the check holds for either facing; if anything changed
            // the velocity during the run, friction is left untouched.
            if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
                personagem.Atrito = new Microsoft.Xna.Framework.Vector2(1, personagem.Atrito.Y);
        }

        public override void Update(int frameAtual)
        {
            // With FrequenciaGana 10, Gana grows by EncherGana on frames 10, 20, 30 and so on; the
            // value must be non-zero for the modulo.
            if (frameAtual % FrequenciaGana == 0)
                personagem.Gana += EncherGana;
            personagem.AtualizarFisica();
        }
    }
}
